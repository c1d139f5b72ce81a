/*
 * Loads a compiled assembly image from a stream, finds its RazorCompiled.Template type and keeps a
 * factory that constructs it. Run builds a fresh template per call, sets the model, runs it
 * synchronously and returns the buffered text.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Loader;

namespace MelteBex.Components.Uml2Svg.Internal;

public class CustomCompiledTemplate
{
    private readonly Func<object> _templateFunc;

    internal CustomCompiledTemplate(MemoryStream ms)
    {
        var context = AssemblyLoadContext.GetLoadContext(Assembly.GetExecutingAssembly());
        var assembly = context!.LoadFromStream(ms);
        var type = assembly.GetType("RazorCompiled.Template");

        // The compiled lambda invokes the parameterless constructor directly, so each Run gets an
        // unshared instance.
        _templateFunc = Expression.Lambda<Func<object>>(
            Expression.New(type!.GetConstructor(Type.EmptyTypes)!)
        ).Compile();
    }

    public string Run<T>(T model)
    {
        // Throws InvalidCastException if the template was not built for this T.
        var template = (CustomTemplateBase<T>)_templateFunc();
        template.Model = model;
        // Blocks until done; failures surface wrapped in AggregateException.
        template.ExecuteAsync().Wait();
        return template.Result();
    }
}
