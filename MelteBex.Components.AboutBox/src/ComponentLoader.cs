/*
 * Loads a component's XAML from the executing assembly when the generated InitializeComponent
 * cannot be used. LoadComponent derives the resource name from the runtime type, so AboutWindow
 * gives AboutWindow.Xaml.
 */
using System;
using System.Reflection;
using System.Windows;

internal static class ComponentLoader
{
    private static Uri GetEmbeddedResourceUri(string resourceName, Assembly assembly)
    {
        var asm_name = new AssemblyName(assembly.FullName);
        return new Uri($"/{asm_name.Name};v{asm_name.Version}" +
                       $";component/{resourceName}", UriKind.Relative);
    }

    private static void LoadFromEmbeddedResource(object component, string resourceName)
    {
        // Any failure is caught and dropped, leaving the component unloaded with no signal to the
        // caller.
        try
        {
            var resourcePath = GetEmbeddedResourceUri(resourceName, Assembly.GetExecutingAssembly());
            Application.LoadComponent(component, resourcePath);
        }
        catch (Exception)
        {
        }
    }

    internal static void LoadComponent(object component)
    {
        LoadFromEmbeddedResource(component, $"{component.GetType().Name}.Xaml");
    }
}
