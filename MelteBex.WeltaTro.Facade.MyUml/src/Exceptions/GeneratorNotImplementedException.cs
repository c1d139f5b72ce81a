/*
 * Marks a missing generator, and catch blocks for NotImplementedException also catch it.
 */
using System;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class GeneratorNotImplementedException : NotImplementedException 
{
    public GeneratorNotImplementedException(string message)
        : base(message) { }
}
