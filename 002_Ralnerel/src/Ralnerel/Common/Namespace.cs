namespace Ralnerel.Common { }
