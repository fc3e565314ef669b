namespace Ralnerel.Remote { }
