/*
 * Checks a request to book a rapid order with FluentValidation rules, and each failing rule adds
 * its own error. Required fields are checked first, then duplicate keys within the items, each
 * item's answers and the product line answers. Optional text consent and patient phone details are
 * checked last, with the phone count capped at five.
 */
using System.Linq;
using FluentValidation;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder
{
    /// <summary>
    /// Validator for BookRapidOrderRequest
    /// </summary>
    public class Validator: AbstractValidator<BookRapidOrderRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Validator() 
        { 
            RuleFor(m => m.RapidOrderKey).NotEmpty();
            RuleFor(m => m.ShippingAddress).NotEmpty().SetValidator(new AddressRequestValidator());
                        
            RuleFor(m => m.Items).NotEmpty();            
            RuleFor(m => m.Items)
                .Custom((items, context) =>{
                    // Groups items by key using the key's default equality and adds one failure
                    // for each key that occurs more than once. For example, keys A, A, B, A give a
                    // single failure for A.
                    items?.GroupBy(itm => itm.ItemKey)
                        .Where(g => g.Count() > 1)
                        .ToList()
                        .ForEach(g=>{
                            context.AddFailure($"Items must be unique. Item key '{g.Key}' is duplicated.");
                        });
                });
            RuleForEach(m => m.Items).ChildRules(item =>{
                item.RuleFor(m=>m.ItemKey).NotEmpty();                
                // A missing quantity passes, but a quantity of 0 or less fails.
                item.RuleFor(m=>m.ItemQuantity)
                    .GreaterThan(0)
                    .When(m=>m.ItemQuantity.HasValue)
                    .WithMessage("Quantity must be greater than 0 when specified.");
                    
                item.RuleForEach(m=>m.HcpcNonFunctionalReasonAnswers)
                    .ChildRules(hcp=>{                        
                        hcp.RuleFor(m=>m.HcpcCode).NotEmpty();                        
                    });
                item.RuleFor(m=>m.HcpcNonFunctionalReasonAnswers)
                .Custom((hcpcnfrs, context) =>{
                    // Duplicate HCPC codes are checked only within one item's answers, so the same
                    // code under two different items passes.
                    hcpcnfrs?.GroupBy(hcpcnfr => hcpcnfr.HcpcCode)
                        .Where(g => g.Count() > 1)
                        .ToList()
                        .ForEach(g=>{
                            context.AddFailure($"Hcpc non-functional reason answers must be unique. Hcpc code '{g.Key}' is duplicated.");
                        });
                });
            });
            RuleFor(m => m.ProductLineAnswers)
                .Custom((plas, context) =>{
                    // Finds duplicate question keys the same way as for items, with one failure
                    // per repeated key.
                    plas?.GroupBy(pla => pla.ProductLineQuestionKey)
                        .Where(g => g.Count() > 1)
                        .ToList()
                        .ForEach(g=>{
                            context.AddFailure($"Product Line Question answers must be unique. Product Line Question key '{g.Key}' is duplicated.");
                        });
                });
            RuleForEach(m => m.ProductLineAnswers).ChildRules(plq =>{
                plq.RuleFor(m=>m.ProductLineQuestionKey).NotEmpty();
                plq.RuleFor(m=>m.Answer).NotEmpty();
            });

            RuleFor(m => m.TextConsent).ChildRules(c=>{
                // A mobile phone is required only when text messaging opt-in is true.
                c.RuleFor(x => x.MobilePhone).NotEmpty()
                    .When(x => x.TextMessagingOptIn);
                c.RuleFor(x => x.MobilePhone)
                        .SnapPhone();
            })
            .When(m => m != null);

            // Null passes this check, so a request with no phone list is accepted, but six or more
            // phones fail.
            RuleFor(m => m.PatientPhones)
            .Must(m => m == null || m.Count <= 5)
            .WithMessage("A patient can have maximum 5 phone numbers.");

            RuleForEach(m => m.PatientPhones).ChildRules(phone =>{
                // Each phone needs a key or a number. When the key is missing, the number must be
                // present and in long format. A phone with neither fails both the key rule and the
                // number rule.
                phone.RuleFor(p => p.Key).NotNull().NotEmpty()
                    .When(m => string.IsNullOrEmpty(m.PhoneNumber));
                phone.RuleFor(p => p.PhoneNumber).NotEmpty()
                    .When(m => !m.Key.HasValue);
                phone.RuleFor(p => p.PhoneNumber).SnapPhoneLongFormat()
                    .When(m => !m.Key.HasValue);
            })
            .When(m => m != null);
        }        
    }
}
