namespace Ralnerel.Model { }
