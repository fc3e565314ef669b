namespace FENRAVIO { }
