/*
 * Checks an AI agent rapid-order booking request with FluentValidation: it requires the order key,
 * shipping address and item keys, and passes the address to its own validator. It also requires
 * the HCPC code on each non-functional reason answer and both fields on each product line answer.
 * Duplicate checks group items by item key, each item's HCPC answers by code, and product line
 * answers by question key, adding one failure per repeated key.
 */
using System.Linq;
using FluentValidation;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.BookRapidOrder;

public class Validator : AbstractValidator<AiAgentBookRapidOrderRequest>
{
    public Validator()
    {
        RuleFor(m => m.RapidOrderKey)
            .NotEmpty();

        RuleFor(m => m.ShippingAddress)
            .NotEmpty()
            .SetValidator(new AddressRequestValidator());

        RuleFor(m => m.Items)
           .NotEmpty();

        // The null-conditional skips grouping when Items is null, which the NotEmpty rule above
        // already reports. Each repeated key gives a single failure: keys A, A, B, A produce one
        // failure for A.
        RuleFor(m => m.Items)
            .Custom((items, context) =>
            {
                items
                    ?.GroupBy(itm => itm.ItemKey)
                    .Where(g => g.Count() > 1)
                    .ToList()
                    .ForEach(g => { context.AddFailure($"Items must be unique. Item key '{g.Key}' is duplicated."); });
            });

        RuleForEach(m => m.Items)
            .ChildRules(item =>
            {
                item.RuleFor(m => m.ItemKey)
                    .NotEmpty();

                item.RuleForEach(m => m.HcpcNonFunctionalReasonAnswers)
                    .ChildRules(hcp =>
                    {
                        hcp.RuleFor(m => m.HcpcCode)
                            .NotEmpty();
                    });

                // This duplicate check runs within one item, so the same HCPC code may appear on
                // different items.
                item.RuleFor(m => m.HcpcNonFunctionalReasonAnswers)
                    .Custom((hcpcnfrs, context) =>
                    {
                        hcpcnfrs
                            ?.GroupBy(hcpcnfr => hcpcnfr.HcpcCode)
                            .Where(g => g.Count() > 1)
                            .ToList()
                            .ForEach(g => { context.AddFailure($"Hcpc non-functional reason answers must be unique. Hcpc code '{g.Key}' is duplicated."); });
                    });
            });

        // ProductLineAnswers has no NotEmpty rule, so a null or empty list passes and only
        // repeated question keys fail.
        RuleFor(m => m.ProductLineAnswers)
            .Custom((plas, context) =>
            {
                plas
                    ?.GroupBy(pla => pla.ProductLineQuestionKey)
                    .Where(g => g.Count() > 1)
                    .ToList()
                    .ForEach(g => { context.AddFailure($"Product Line Question answers must be unique. Product Line Question key '{g.Key}' is duplicated."); });
            });

        RuleForEach(m => m.ProductLineAnswers)
            .ChildRules(plq =>
            {
                plq.RuleFor(m => m.ProductLineQuestionKey)
                    .NotEmpty();

                plq.RuleFor(m => m.Answer)
                    .NotEmpty();
            });
    }
}
