namespace Ralnerel.Data { }
