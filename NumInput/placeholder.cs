namespace NumInput { }
