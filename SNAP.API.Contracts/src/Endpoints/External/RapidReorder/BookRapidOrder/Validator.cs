/*
 * Validates a rapid reorder booking request with FluentValidation, collecting every failure rather
 * than stopping at the first. It requires the order key, the shipping address (checked further by
 * AddressRequestValidator) and the item list. It rejects duplicate item keys, duplicate HCPC codes
 * within one item's answers, and duplicate product line question keys.
 */
using FluentValidation;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;

namespace SNAP.API.Contracts.Endpoints.External.RapidReorder.BookRapidOrder;

public class Validator : AbstractValidator<BookPatientRapidOrderRequest>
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

    // Each duplicated key adds one failure, however often it repeats: keys A, A, A, B give a
    // single failure for A. A null list adds nothing here because the NotEmpty rule above already
    // reports it.
    RuleFor(m => m.Items)
      .Custom((items, context) =>
      {
        items
          ?.GroupBy(itm => itm.ItemKey)
          .Where(g => g.Count() > 1)
          .ToList()
          .ForEach(g =>
          {
            context.AddFailure($"Items must be unique. Item key '{g.Key}' is duplicated.");
          });
      });

    RuleForEach(m => m.Items)
      .ChildRules(item => {
        item.RuleFor(m => m.ItemKey)
          .NotEmpty();

        item.RuleForEach(m => m.HcpcNonFunctionalReasonAnswers)
          .ChildRules(hcp => {
            hcp.RuleFor(m => m.HcpcCode)
              .NotEmpty();
          });

        // Duplicates are only checked within one item, so the same HCPC code may appear under two
        // different items.
        item.RuleFor(m => m.HcpcNonFunctionalReasonAnswers)
          .Custom((hcpcnfrs, context) =>
          {
            hcpcnfrs
              ?.GroupBy(hcpcnfr => hcpcnfr.HcpcCode)
              .Where(g => g.Count() > 1)
              .ToList()
              .ForEach(g =>
              {
                context.AddFailure($"Hcpc non-functional reason answers must be unique. Hcpc code '{g.Key}' is duplicated.");
              });
          });
      });

    // No NotEmpty rule applies here, so a null or empty answer list passes.
    RuleFor(m => m.ProductLineAnswers)
      .Custom((plas, context) =>
      {
        plas
          ?.GroupBy(pla => pla.ProductLineQuestionKey)
          .Where(g => g.Count() > 1)
          .ToList()
          .ForEach(g =>
          {
            context.AddFailure($"Product Line Question answers must be unique. Product Line Question key '{g.Key}' is duplicated.");
          });
      });

    RuleForEach(m => m.ProductLineAnswers)
      .ChildRules(plq => {
        plq.RuleFor(m => m.ProductLineQuestionKey)
          .NotEmpty();

        plq.RuleFor(m => m.Answer)
          .NotEmpty();
      });
  }
}
