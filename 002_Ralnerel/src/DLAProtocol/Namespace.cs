namespace DLAProtocol { }
