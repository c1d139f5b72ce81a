using System;

namespace AlraNex.DiffAndMerge.DataContracts.Properties
{
    /// <summary>
    /// Indicates that the marked method builds string by format pattern and (optional) arguments. 
    /// Parameter, which contains format string, should be given in constructor. The format string 
    /// should be in <see cref="string.Format(IFormatProvider,string,object[])"/> -like form
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method,
        AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
		/// <summary>
		/// Set once by the constructor; the private setter keeps it fixed afterwards.
		/// </summary>
		string _formatParameterName;

		/// <param name="formatParameterName">
		/// Specifies which parameter of an annotated method should be treated as format-string
        /// </param>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            // Example: [StringFormatMethod("format")] on Log(string format, params object[] args)
            // marks "format" as the pattern argument.
            FormatParameterName = formatParameterName;
        }

        public string FormatParameterName
        {
            get => _formatParameterName;
	        // Only the constructor assigns this, so attribute instances do not change after
	        // creation.
	        private set => _formatParameterName = value;
        }
    }

    /// <summary>
    /// Indicates that the marked string parameter is expected to hold the name
    /// of one of the parameters of the calling method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = false)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the method performs notification actions using the property name. 
    /// The property name should be specified by the string parameter or immediately passed through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method,
        AllowMultiple = false, Inherited = true)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
		string _parameterName;

		/// <summary>
		/// This form carries no name, so ParameterName stays null.
		/// </summary>
		public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        /// <summary>
        /// The name of the method parameter that holds the property name.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName
        {
            get => _parameterName;
	        private set => _parameterName = value;
        }
    }

    /// <summary>
    /// Indicates whether the marked element is expected to be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        private bool _required;

        /// <summary>
        /// The parameterless form means localization is required, i.e. Required is true.
        /// </summary>
        public LocalizationRequiredAttribute()
            : this(true)
        {
        }

        /// <summary>
        /// Applied through the private setter, so the flag cannot change later.
        /// </summary>
        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>
        /// An argument to <see cref="LocalizationRequiredAttribute"/>.
        /// </summary>
        public bool Required
        {
            get => _required;
	        private set => _required = value;
        }
    }

    /// <summary>
    /// When applied to a target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
	    /// <summary>
	    /// Fixed at construction through the private setter.
	    /// </summary>
	    private Type _baseType;

	    /// <summary>
        /// Creates a new <see cref="BaseTypeRequiredAttribute"/> using the specified
        /// <paramref name="baseType"/> as the required base type.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // Applies to classes only. AllowMultiple lets one attribute class require several base
            // types.
            BaseType = baseType;
        }

        /// <summary>
        /// Gets the base type specified at instantiation time.
        /// </summary>
        [NotNull]
        public Type BaseType
        {
            get => _baseType;
	        private set => _baseType = value;
        }
    }

    /// <summary>
    /// Marks a publicly available element that is used from outside and
    /// must therefore not be reported as unused.
    /// </summary>
    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute
    {
	    /// <summary>
	    /// Stays null when the parameterless constructor is used.
	    /// </summary>
	    private string _comment;

	    public PublicAPIAttribute()
        {
        }

        public PublicAPIAttribute([NotNull] string comment)
        {
            Comment = comment;
        }

        [NotNull]
        public string Comment
        {
            get => _comment;
	        private set => _comment = value;
        }
    }

	#region ReSharper special attributes

    /// <summary>
    /// Tells code analysis engine if the parameter is completely handled when the invoked method is on stack.
    /// If the parameter is a delegate, indicates that delegate is executed while the method is executed.
    /// If the parameter is an enumerable, indicates that it is enumerated while the method is executed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the marked method has no observable side effects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that a parameter holds a path to a file or a folder,
    /// optionally relative to the given base path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
        /// <summary>
        /// Not sealed because the MVC area, partial view and view attributes derive from it and
        /// reuse BasePath.
        /// </summary>
        private string _basePath;

        /// <summary>
        /// This form leaves BasePath null.
        /// </summary>
        public PathReferenceAttribute()
        {
        }

        /// <summary>
        /// The base path is itself marked as a path, so analysis checks it the same way.
        /// </summary>
        public PathReferenceAttribute([PathReference] string basePath)
        {
            BasePath = basePath;
        }

        [NotNull]
        public string BasePath
        {
            get => _basePath;
            private set => _basePath = value;
        }
    }

	/// <summary>
	/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
	/// is an MVC action. If applied to a method, the MVC action name is calculated
	/// implicitly from the context. Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Controller.RedirectToAction(String, String, Object)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
	public sealed class AspMvcActionAttribute : Attribute
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		string _anonymousProperty;

		public AspMvcActionAttribute()
		{
		}

		public AspMvcActionAttribute([NotNull] string anonymousProperty)
		{
			AnonymousProperty = anonymousProperty;
		}

		[NotNull]
		public string AnonymousProperty
		{
			get => _anonymousProperty;
	        private set => _anonymousProperty = value;
        }
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC area.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String, String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcAreaAttribute : PathReferenceAttribute
	{
		/// <summary>
		/// This is separate from the inherited BasePath. Both constructors call the parameterless
		/// base constructor, so BasePath stays null here.
		/// </summary>
		string _anonymousProperty;

		public AspMvcAreaAttribute()
		{
		}

		public AspMvcAreaAttribute([NotNull] string anonymousProperty)
		{
			AnonymousProperty = anonymousProperty;
		}

		[NotNull]
		public string AnonymousProperty
		{
			get => _anonymousProperty;
	        private set => _anonymousProperty = value;
        }
	}

	/// <summary>
	/// ASP.NET MVC attribute. If applied to a parameter, indicates that
	/// the parameter is an MVC controller. If applied to a method,
	/// the MVC controller name is calculated implicitly from the context.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String, String)</c>,
	/// <c>System.Web.Mvc.Controller.RedirectToAction(String, String, Object)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
	public sealed class AspMvcControllerAttribute : Attribute
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		string _anonymousProperty;

		public AspMvcControllerAttribute()
		{
		}

		public AspMvcControllerAttribute([NotNull] string anonymousProperty)
		{
			AnonymousProperty = anonymousProperty;
		}

		[NotNull]
		public string AnonymousProperty
		{
			get => _anonymousProperty;
	        private set => _anonymousProperty = value;
        }
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC Master.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Controller.View(String, String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcMasterAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC model type.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Controller.View(String, Object)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcModelTypeAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
	/// is an MVC partial view. If applied to a method, the MVC partial view name is calculated implicitly 
	/// from the context. Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Html.RenderPartialExtensions.RenderPartial(HtmlHelper, String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
	public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling all inspections
	/// for MVC views within a class or a method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
	public sealed class AspMvcSupressViewErrorAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Html.DisplayExtensions.DisplayForModel(HtmlHelper, String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcDisplayTemplateAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Html.EditorExtensions.EditorForModel(HtmlHelper, String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcEditorTemplateAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. Indicates that a parameter is an MVC template.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.ComponentModel.DataAnnotations.UIHintAttribute(System.String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcTemplateAttribute : Attribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
	/// is an MVC view. If applied to a method, the MVC view name is calculated implicitly 
	/// from the context. Use this attribute for custom wrappers similar to
	/// <c>System.Web.Mvc.Controller.View(Object)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
	public sealed class AspMvcViewAttribute : PathReferenceAttribute
	{
	}

	/// <summary>
	/// ASP.NET MVC attribute. When applied to a parameter of an attribute,
	/// indicates that this parameter is an MVC action name.
	/// </summary>
	/// <example><code>
	/// [ActionName("Foo")]
	/// public ActionResult Login(string returnUrl) {
	///   ViewBag.ReturnUrl = Url.Action("Foo"); // OK
	///   return RedirectToAction("Bar"); // Error: Cannot resolve action
	/// }
	/// </code></example>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
	public sealed class AspMvcActionSelectorAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a property, field or parameter for HTML element attributes. Inherited = true carries
	/// the mark to overriding members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
		Inherited = true)]
	public sealed class HtmlElementAttributesAttribute : Attribute
	{
		string _name;

		/// <summary>
		/// This form leaves Name null.
		/// </summary>
		public HtmlElementAttributesAttribute()
		{
		}

		public HtmlElementAttributesAttribute([NotNull] string name)
		{
			Name = name;
		}

		[NotNull]
		public string Name
		{
			get => _name;
	        private set => _name = value;
        }
	}

	/// <summary>
	/// Marks a property, field or parameter as an HTML attribute value. The name is required,
	/// because this attribute has only one constructor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
		Inherited = true)]
	public sealed class HtmlAttributeValueAttribute : Attribute
	{
		string _name;

		public HtmlAttributeValueAttribute([NotNull] string name)
		{
			Name = name;
		}

		[NotNull]
		public string Name
		{
			get => _name;
	        private set => _name = value;
        }
	}

	/// <summary>
	/// Razor attribute. Indicates that a parameter or a method is a Razor section.
	/// Use this attribute for custom wrappers similar to
	/// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true)]
	public sealed class RazorSectionAttribute : Attribute
	{
	}
	#endregion
}
