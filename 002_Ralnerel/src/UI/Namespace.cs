namespace UI { }
