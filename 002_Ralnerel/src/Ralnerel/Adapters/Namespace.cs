namespace Ralnerel.Adapters { }
