namespace Ralnerel.Result { }
