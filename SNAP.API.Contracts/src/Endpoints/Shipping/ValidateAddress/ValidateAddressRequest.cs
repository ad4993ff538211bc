/*
 * Address-validation request that reuses the shared AddressRequest fields and their validation
 * rules.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Shipping.ValidateAddress;

public record ValidateAddressRequest : AddressRequest, IRequest<ValidateAddressResponse>;

public class ValidateAddressRequestValidator : AbstractValidator<ValidateAddressRequest>
{
    public ValidateAddressRequestValidator()
    {
        // Include applies the base address rules to this type and adds none of its own.
        Include(new AddressRequestValidator());
    }
}
