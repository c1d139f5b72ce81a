// Stand-in for RazorEngineCore (not served here): the compilation options a template is compiled
// with (assemblies, usings, base class, namespace), their builder, and the compilation exception.
// TemplateNamespace defaults to "RazorCompiled", the namespace 038's CustomCompiledTemplate loads
// the generated "Template" class from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;

namespace RazorEngineCore
{
    public class RazorEngineCompilationOptions
    {
        public HashSet<Assembly> ReferencedAssemblies { get; set; } = new HashSet<Assembly>
        {
            typeof(object).Assembly,
            Assembly.Load(new AssemblyName("Microsoft.CSharp")),
            Assembly.Load(new AssemblyName("System.Runtime")),
            Assembly.Load(new AssemblyName("System.Collections")),
            Assembly.Load(new AssemblyName("System.Linq")),
            Assembly.Load(new AssemblyName("System.Linq.Expressions")),
            Assembly.Load(new AssemblyName("netstandard")),
        };

        public HashSet<MetadataReference> MetadataReferences { get; set; } = new HashSet<MetadataReference>();
        public string TemplateNamespace { get; set; } = "RazorCompiled";
        /// <summary>
        /// Null by default in this stub, unlike RazorEngineCore, which defaults it to its
        /// RazorEngineTemplateBase class.
        /// </summary>
        public string Inherits { get; set; }
        public HashSet<string> DefaultUsings { get; set; } = new HashSet<string> { "System.Linq", "System.Collections", "System.Collections.Generic" };
    }

    public interface IRazorEngineCompilationOptionsBuilder
    {
        RazorEngineCompilationOptions Options { get; set; }
        void AddAssemblyReference(Assembly assembly);
        void AddAssemblyReference(Type type);
        void AddMetadataReference(MetadataReference reference);
        void AddUsing(string namespaceName);
        void Inherits(Type type);
    }

    public class RazorEngineCompilationOptionsBuilder : IRazorEngineCompilationOptionsBuilder
    {
        public RazorEngineCompilationOptions Options { get; set; }

        public RazorEngineCompilationOptionsBuilder(RazorEngineCompilationOptions options = null)
        {
            Options = options ?? new RazorEngineCompilationOptions();
        }

        public void AddAssemblyReference(Assembly assembly) => Options.ReferencedAssemblies.Add(assembly);

        /// <summary>Adds the type's assembly and, for a generic type, its arguments' assemblies.</summary>
        public void AddAssemblyReference(Type type)
        {
            AddAssemblyReference(type.Assembly);
            foreach (Type argument in type.GenericTypeArguments)
            {
                AddAssemblyReference(argument);
            }
        }

        public void AddMetadataReference(MetadataReference reference) => Options.MetadataReferences.Add(reference);

        public void AddUsing(string namespaceName) => Options.DefaultUsings.Add(namespaceName);

        public void Inherits(Type type)
        {
            Options.Inherits = RenderTypeName(type);
            AddAssemblyReference(type);
        }

        /// <summary>C# name of a type, e.g. "N.Base&lt;N.IModel&gt;" for a closed generic, "Outer.Inner" for a nested one.</summary>
        private static string RenderTypeName(Type type)
        {
            string name = type.IsNested ? RenderTypeName(type.DeclaringType) + "." + type.Name : type.Namespace + "." + type.Name;
            if (!type.IsGenericType)
            {
                return name;
            }
            return name.Substring(0, name.IndexOf('`')) + "<" + string.Join(", ", type.GenericTypeArguments.Select(RenderTypeName)) + ">";
        }
    }

    public class RazorEngineException : Exception
    {
        public RazorEngineException(Exception innerException) : base(innerException?.Message, innerException)
        {
        }
    }

    public class RazorEngineCompilationException : RazorEngineException
    {
        public RazorEngineCompilationException(Exception innerException) : base(innerException)
        {
        }

        public List<Diagnostic> Errors { get; set; }
        public string GeneratedCode { get; set; }
    }
}
