using System;
using System.ComponentModel;
using System.Globalization;
using LorbeRio.Common.Lib.DataElement;


namespace Reviewer
{
    /// <summary>
    /// PersonName 을 관리하기 위해서 각각의 Family, Given, Middle, Prefix, Suffix 관리함.
    /// 그런데 PropertyGrid에서 각각 표시하는것보다 "^" 사용한 String 형태로 관리하는 것이
    /// 훨씬 사용자 입장에서 편하므로 아래와 같이 Class type 을 변경하도록 함.
    /// </summary>
    public class PersonNameTypeConverter : ExpandableObjectConverter
    {
        public PersonNameTypeConverter() : base() { }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            PersonName pName = value as PersonName;

            if (destinationType == typeof(string) && pName != null)
            {
                // The order family, given, middle, prefix, suffix must match the indexes read in
                // ConvertFrom so that text written here parses back to the same fields.
                return pName.FamilyName.ToString() + "^" + pName.GivenName.ToString() + "^" + pName.MiddleName.ToString() + "^" + pName.Prefix.ToString() + "^" + pName.Suffix.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        // Overrides the CanConvertTo method of TypeConverter.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(PersonName))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        // Overrides the ConvertInvariantString related method, ConvertFrom, of the TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string pNameString = value as string;

            if (pNameString != null)
            {
                // Split always yields at least one element, so the family name is always set.
                // Missing trailing parts stay empty and parts past the fifth are ignored: "A^B"
                // gives family "A", given "B", and "" gives five empty parts.
                string[] nameList = pNameString.Split('^');
                string familyName = string.Empty;
                string givenName = string.Empty;
                string middleName = string.Empty;
                string prefix = string.Empty;
                string suffix = string.Empty;
                if (nameList.Length >= 1)
                {
                    familyName = nameList[0];
                }
                if (nameList.Length >= 2)
                {
                    givenName = nameList[1];
                }
                if (nameList.Length >= 3)
                {
                    middleName = nameList[2];
                }
                if (nameList.Length >= 4)
                {
                    prefix = nameList[3];
                }
                if (nameList.Length >= 5)
                {
                    suffix = nameList[4];
                }
                return new PersonName(familyName, givenName, middleName, prefix, suffix);

            }
            // Values that are not strings are left to the base converter.
            return base.ConvertFrom(context, culture, value);
        }

        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // designer. Use this object to check the environment where the
        // type converter is being invoked.
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            // Accepting string lets text typed into the property editor be turned back into a
            // PersonName.
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
    }


}
