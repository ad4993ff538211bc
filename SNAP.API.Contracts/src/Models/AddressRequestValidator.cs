/*
 * Validates AddressRequest. Street1, city, postal code and state key must be present, and the
 * postal code must match the SNAP format.
 */
using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Models;
public class AddressRequestValidator : AbstractValidator<AddressRequest>
{
    public AddressRequestValidator()
    {
        RuleFor(m => m.Street1).NotEmpty();
        RuleFor(m => m.City).NotEmpty();
        // NotEmpty is required here because SnapPostalCode lets null or empty values pass.
        RuleFor(m => m.PostalCode).NotEmpty().SnapPostalCode();
        // NotEmpty on a Guid rejects Guid.Empty, so an unset key fails.
        RuleFor(m => m.StateKey).NotEmpty();
    }
}
