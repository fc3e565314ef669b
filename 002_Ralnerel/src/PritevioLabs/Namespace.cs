namespace PritevioLabs { }
