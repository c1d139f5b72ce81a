/*
 * NLog layout renderer that writes one property of the current process, chosen by the name of the
 * configured enum value and looked up on System.Diagnostics.Process by reflection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;

namespace AlraNex.Backend.Implementation.Loggers.Renderer
{
    [LayoutRenderer("properProcessInfo")]
    public class ProperProcessInfoLayoutRenderer : LayoutRenderer
    {
        public ProperProcessInfoLayoutRenderer()
        {
            Property = ProcessInfoProperty.Id;
        }

        private PropertyInfo propertyInfo;
        private ProcessInfoProperty property;
        [DefaultValue("Id")]
        [DefaultParameter]
        public ProcessInfoProperty Property
        {
            get => property;
            set => property = value;
        }

        /// <summary>
        /// The property lookup happens once here; an enum name with no matching Process property
        /// throws an ArgumentException, which stops the renderer from initialising.
        /// </summary>
        protected override void InitializeLayoutRenderer()
        {
            base.InitializeLayoutRenderer();
            var prop = typeof(Process).GetProperty(Property.ToString());
            if (prop == null)
            {
                throw new ArgumentException($"Property '{Property}' not found in System.Diagnostics.Process");
            }
            propertyInfo = prop;
        }

        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // Before initialisation nothing is appended.
            if (propertyInfo != null)
            {
                // A fresh Process object is fetched for every event, so changing values such as
                // memory use are current, and the boxed value is appended with the default
                // formatting.
                object value = propertyInfo.GetValue(Process.GetCurrentProcess(), BindingFlags.GetProperty, null, null, CultureInfo.InvariantCulture);
                builder.Append(value);
            }
        }
    }
}
