/*
 * Patient-update command, a MediatR request with no result, plus its FluentValidation rules.
 * PatientKey is JSON-ignored, so it must be assigned apart from the body. Omitted fields keep
 * their empty-string or new-instance defaults rather than null.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Validation;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatient;

public record UpdatePatientRequest : IRequest
{
   [JsonIgnore]
   public Guid PatientKey { get; init; }

   public AddressRequest BillingAddress { get; init; } = new AddressRequest();

   public string Phone { get; init; } = string.Empty;
   public string MobilePhone { get; init; } = string.Empty;
   public TimeSpan? DialerOnlyAfterTime { get; init; }
   public TimeSpan? DialerOnlyBeforeTime { get; init; }
   public string EmailAddress { get; init; } = string.Empty;

   public string CaregiverFirstName { get; init; } = string.Empty;
   public string CaregiverLastName { get; init; } = string.Empty;
   public string CaregiverEmail { get; init; } = string.Empty;
   public string CaregiverPhone { get; init; } = string.Empty;
}

public class Validator : AbstractValidator<UpdatePatientRequest>
{
   public Validator()
   {
      // NotNull still matters because an explicit JSON null bypasses the initializer;
      // AddressRequestValidator then checks the nested address fields.
      RuleFor(x => x.BillingAddress)
         .NotNull()
         .SetValidator(new AddressRequestValidator());

      RuleFor(x => x.Phone)
         .SnapPhone();

      RuleFor(x => x.MobilePhone)
         .SnapPhone();

      // Only this field has NotEmpty; caregiver names and dialer times have no rules.
      RuleFor(x => x.EmailAddress)
         .NotEmpty()
         .SnapEmailAddress();

      RuleFor(x => x.CaregiverEmail)
         .SnapEmailAddress();

      RuleFor(x => x.CaregiverPhone)
         .SnapPhoneLongFormat();
   }
}
