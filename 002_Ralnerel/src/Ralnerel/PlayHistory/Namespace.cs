namespace Ralnerel.PlayHistory { }
