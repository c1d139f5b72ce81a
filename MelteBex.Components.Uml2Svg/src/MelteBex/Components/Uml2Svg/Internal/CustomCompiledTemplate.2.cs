/*
 * Loads template code from an in-memory assembly into the executing assembly's load context and
 * compiles a factory for one fixed type. Each Run creates a new instance, assigns the model, runs
 * it synchronously and returns its text.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Loader;

namespace MelteBex.Components.Uml2Svg.Internal;

public class CustomCompiledTemplate {
    private readonly Func<object> _templateFactory;
    internal CustomCompiledTemplate(MemoryStream bytes) {
        var context = AssemblyLoadContext.GetLoadContext(Assembly.GetExecutingAssembly());
        var assembly = context.LoadFromStream(bytes);
        var templateType = assembly.GetType("CompiledRazorTemplates.Dynamic.RazorEngine_729b4992500e41b08c9de0c0cfbbb986.Template");
        this._templateFactory = Expression.Lambda<Func<object>>(Expression.New(templateType.GetConstructor(Type.EmptyTypes))).Compile();
    }

    public string Run<T>(T model) {
        var template = (CustomTemplateBase<T>)this._templateFactory();
        template.Model = model;
        // Wait blocks the caller, and failures arrive wrapped in an AggregateException.
        template.ExecuteAsync().Wait();
        return template.Result();
    }
}
