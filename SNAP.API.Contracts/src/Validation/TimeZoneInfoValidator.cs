/*
 * Checks that a string is a time zone id the host system can resolve. It fails on null, empty or
 * unknown ids.
 */
using FluentValidation.Validators;
using FluentValidation;
using System;

namespace SNAP.API.Contracts.Validation
{
    internal class TimeZoneInfoValidator<T> : PropertyValidator<T, string?>
    {
        public override string Name
        {
            get { return "TimeZoneInfoValidator"; }
        }

        /// <summary>
        /// FluentValidation fills {PropertyName} with the property's display name.
        /// </summary>
        protected override string GetDefaultMessageTemplate(string errorCode)
        {
            return "'{PropertyName}' is not a valid time zone info value.";
        }

        public override bool IsValid(ValidationContext<T> context, string? value)
        {

            if (string.IsNullOrEmpty(value)) {
                return false;
            }

            try
            {
                // The lookup runs only to see whether it throws. Any exception, such as one for an
                // unknown id, becomes a failed validation.
                System.TimeZoneInfo.FindSystemTimeZoneById(value);
            }
            catch (Exception)
            {
                return false;
            }



            return true;
        }
    }
}
