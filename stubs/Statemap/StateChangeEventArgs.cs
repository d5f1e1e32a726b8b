// Stand-in for the SMC (State Machine Compiler) runtime's statemap.StateChangeEventArgs.
using System;

namespace statemap
{
    public class StateChangeEventArgs : EventArgs { }
}
