namespace PRITEVIO { }
