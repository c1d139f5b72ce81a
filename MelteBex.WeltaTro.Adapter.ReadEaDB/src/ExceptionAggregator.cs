/// <summary>
/// aggregating exception handler that combines flow control and intentional silent collecting for multiple exceptions
/// The default behaviour is to collect all exceptions and to give back
/// the original exception unchanged
/// </summary>
internal class ExceptionAggregator
{
    private readonly List<Exception> _exceptions;
    private readonly Func<Exception, bool> _rethrowCondition;
    private readonly Func<Exception, Exception> _transformationLogic;

    /// <summary>
    /// aggregated exception handler
    /// </summary>
    /// <param name="rethrowCondition">function to determines if the exception should not be handled (e.g. throw immediatley) resp. yeild false for aggregation</param>
    /// <param name="transformation">function to exchange the exception on compile e.g. for shortcut rediretion</param>
    public ExceptionAggregator(Func<Exception, bool> rethrowCondition = null, Func<Exception, Exception> transformation = null)
    {
        _exceptions = new List<Exception>();
        // These defaults collect every exception unchanged. A null argument keeps the default, so
        // a bare aggregator never throws from Handle.
        _rethrowCondition = (ex) => false;
        _transformationLogic = (ex) => ex;
        if (rethrowCondition != null)
        {
            _rethrowCondition = rethrowCondition;
        }
        if (transformation != null)
        {
            _transformationLogic = transformation;
        }
    }

    /// <summary>
    /// Acknowledges processed exception e.g. by throwing it has been configured to
    /// </summary>
    /// <param name="toThrow"></param>
    public void Handle(Exception toThrow)
    {
        // When the rule matches, the transformed exception is thrown at once and nothing is
        // stored, so HasErrors does not see it.
        if (_rethrowCondition(toThrow))
        {
            throw _transformationLogic(toThrow);
        }
        Collect(_transformationLogic(toThrow));
    }

    /// <summary>
    /// Handles the exception by storing it, e.g. for post (flatten) processing
    /// </summary>
    /// <param name="toHandle"></param>
    public void Collect(Exception toHandle)
    {
        _exceptions.Add(_transformationLogic(toHandle));
    }

    /// <summary>
    /// Tells if at least one exception has been declared as to handle
    /// </summary>
    /// <returns></returns>
    public bool HasErrors()
    {
        // Stays false until Handle or Collect has stored at least one exception.
        return _exceptions.Any();
    }

    /// <summary>
    /// Returns the aggregation pattern instead of the original exception
    /// </summary>
    /// <returns></returns>
    public AggregateException ToAggregateException()
    {
        // Flatten lifts inner AggregateExceptions to one level. With nothing collected, the result
        // is an aggregate with no inner exceptions.
        return new AggregateException(_exceptions).Flatten();
    }
}
