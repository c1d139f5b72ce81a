using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2;


    /// <summary>
    /// A WhileLoopActionUsage is a LoopAction usage that represents an iterated 
    /// selection of performance with a test after the performance. The whileArgument 
    /// for the usage must always evaluate to false for performance of the action to complete.
    /// </summary>
    public class MyWhileLoopActionUsage : MyLoopActionUsage, IMyWhileLoopActionUsage
    {
        /// <summary>
        /// Instantiates a new instance of the type <see cref="MelteBex.WeltaTro.Facade.SysML2.MyWhileLoopActionUsage" />.
        /// </summary>
        /// <param name="intermediateObject">The encapsulated intermediate representation of the model element.</param>
        /// <param name="facade">The WeltaTro facade containing this object.</param>
        public MyWhileLoopActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        /// <summary>
        /// Returns as the literal condition WhileArgument of the WhileLoopActionUsage
        /// </summary>
        ///  Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 9.3.41.27.1 WhileLoopActionUsage::whileArgument.
        public IMyExpression WhileArgument
        {
            get
            {
                // The cast yields null when that parameter is missing or is not an expression.
                // Index 1 is assumed to hold the while condition, so a change to the parameter
                // order breaks this silently.
                return this.InputParameter(1) as IMyExpression;

            }
        }

        /// <summary>
        /// Returns the after condition UntilBodyArgument of this  WhileLoopActionUsage
        /// </summary>
        public IMyExpression UntilArgument
        {
            get
            {
                // Index 3 is assumed to hold the until condition. The result is null when the loop
                // has no such expression parameter.
                return this.InputParameter(3) as IMyExpression;
            }
        }
    }
