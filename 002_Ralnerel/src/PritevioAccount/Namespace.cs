namespace PritevioAccount { }
