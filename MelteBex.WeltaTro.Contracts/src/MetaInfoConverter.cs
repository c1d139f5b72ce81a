/*
 * A TypeConverter that presents a MetaInfo as one summary string and exposes each tag as a
 * separate string property. It builds both from Keys and GetInfoTag.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace MelteBex.WeltaTro.Contracts
{
    public class MetaInfoConverter : TypeConverter
    {
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            System.Type destinationType)
        {
             // Destinations other than string are passed to the base converter.
             if (destinationType != typeof (string))
	             return base.ConvertTo(context, culture, value, destinationType);
             var meta = value as MetaInfo;

             // A null value, or any value that is not a MetaInfo, is shown as "No information".
             if (meta == null)
             {
                 return "No information";
             }

             // For tags a=1 and b=2, this gives "a: 1.; b: 2.".
             return string.Join("; ", meta.Keys.Select(k => k + ": " + meta.GetInfoTag(k) + "."));
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object value,
            System.Attribute[] attributes)
        {
            var list = new System.Collections.Generic.List<PropertyDescriptor>();
            // A value that is not a MetaInfo yields an empty property collection.
            if (!(value is MetaInfo info))
            {
                 return new PropertyDescriptorCollection(list.ToArray());
            }

             foreach (var tag in info.Keys)
             {
                 list.Add(new ExtendedMetaInfoPropertyDescriptor(tag, info.GetInfoTag(tag)));
             }

             return new PropertyDescriptorCollection(list.ToArray());
        }
        
        private class ExtendedMetaInfoPropertyDescriptor : SimplePropertyDescriptor
        {
            public string Value { get; private set; }

            /// <summary>
            /// The component type comes from the name's runtime type, which is string.
            /// </summary>
            public ExtendedMetaInfoPropertyDescriptor(string name, string value) : base(name.GetType(), name, typeof(string))
            {
                Value = value;
            }

            /// <summary>
            /// Returns the value captured at construction and ignores the component.
            /// </summary>
            public override object GetValue(object component)
            {
                return Value;
            }

            /// <summary>
            /// Writes are discarded, so the descriptor always shows its snapshot.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                // noop
            }
        }
    }
}
