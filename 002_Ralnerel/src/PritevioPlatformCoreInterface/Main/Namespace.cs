namespace PritevioPlatformCoreInterface.Main { }
