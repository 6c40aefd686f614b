/*
 * Turns enum values into display text from DescriptionAttribute, as well as any object whose
 * ToString names a public field of its type. The plain name is the fallback.
 * ShortDescriptionAttribute carries a second, shorter text that GetShortDescription prefers.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace LibrarySYRETIA.Classes
{
    public static class Extended
    {
        public static string GetDescription(this object value)
        {
            return GetDescriptionAttributeValue(value.GetType(), value.ToString());
        }
        /// <summary>
        /// For an Enum argument this overload is chosen over the object one; both give the same
        /// result.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            return GetDescriptionAttributeValue(value.GetType(), value.ToString());
        }

        private static string GetDescriptionAttributeValue(Type typeValue, string strValue)
        {
            var fieldInfo = typeValue.GetField(strValue);
            // No field matches combined flag names such as "A, B" or undefined numbers such as
            // "5", so these come back as "Enum (A, B)" or "Enum (5)".
            if (fieldInfo == null)
                return "Enum (" + strValue + ")";

            var attributes =
                (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Any())
            {
                var description = attributes.First().Description;
                // An empty description falls back to the field name.
                if (!string.IsNullOrEmpty(description))
                {
                    return description;
                }
            }
            return strValue;
        }

        /// <summary>
        /// Получить краткое описание пеерчисления
        /// </summary>
        public static string GetShortDescription(this Enum value)
        {
            string strValue = value.ToString();
            var fieldInfo = value.GetType().GetField(strValue);
            if (fieldInfo == null)
                return "Enum (" + strValue + ")";

            var description
                = (fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false)
                    as DescriptionAttribute[]).FirstOrDefault();

            if (description != null)
            {
                // A ShortDescriptionAttribute with an empty short text falls back to the field
                // name, not to its long description.
                if (description is ShortDescriptionAttribute shortDescription)
                {
                    if (!string.IsNullOrEmpty(shortDescription.ShortDescription))
                        return shortDescription.ShortDescription;
                }
                else
                {
                    if (!string.IsNullOrEmpty(description.Description))
                        return description.Description;
                }
            }
            return strValue;
        }
    }


    [AttributeUsage(AttributeTargets.All)]
    public class ShortDescriptionAttribute : DescriptionAttribute
    {
        public string ShortDescription { get; }
        /// <summary>
        /// The long text goes to the base Description, so GetDescription returns it.
        /// </summary>
        public ShortDescriptionAttribute(string shortDescription, string description)
            : base(description) => ShortDescription = shortDescription;
    }
}
