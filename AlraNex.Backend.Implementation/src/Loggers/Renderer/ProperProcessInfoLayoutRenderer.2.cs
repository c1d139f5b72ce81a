/*
 * Renders one property of the current process into NLog output under the name properProcessInfo.
 * The property is chosen by its enum name, resolved once against System.Diagnostics.Process when
 * the renderer initializes, and read again from the current process on each rendered event.
 */
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
namespace AlraNex.Backend.Implementation.Loggers.Renderer
{
    /// <summary>
    ///     Use this indead of NLog.LayoutRenderers.ProcessInfoLayoutRenderer
    ///     because of a bug in .NET6 that causes that PropertyInfo.GetValue of
    ///     process.Id causes a crash in syscall (stamp: 20.03.2023)
    /// </summary>
    [LayoutRenderer("properProcessInfo")]
    public class ProperProcessInfoLayoutRenderer : LayoutRenderer
    {
        private PropertyInfo _propertyInfo;
        private ProcessInfoProperty _property;
        public ProperProcessInfoLayoutRenderer()
        {
            Property = ProcessInfoProperty.Id;
        }
        [DefaultValue("Id")]
        [DefaultParameter]
        public ProcessInfoProperty Property
        {
            get => _property;
            set => _property = value;
        }
        protected override void InitializeLayoutRenderer()
        {
            base.InitializeLayoutRenderer();
            // The enum member's name is the lookup key, so each ProcessInfoProperty value must
            // match a public Process property name, or initialization throws.
            PropertyInfo propertyInfo = typeof(Process).GetProperty(Property.ToString());
            if (propertyInfo == null)
            {
                throw new ArgumentException(string.Format("Property '{0}' not found in System.Diagnostics.Process", Property));
            }
            else
            {
                _propertyInfo = propertyInfo;
            }
        }
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            if (_propertyInfo != null)
            {
                // The process is fetched for each event, so changing values are read as they are
                // at render time rather than cached.
                Process currentProcess = Process.GetCurrentProcess();
                object val = _propertyInfo.GetValue(currentProcess, BindingFlags.GetProperty, null, null, CultureInfo.InvariantCulture);
                builder.Append(val);
            }
        }
    }
}
