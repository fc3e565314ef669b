namespace Purchase { }
