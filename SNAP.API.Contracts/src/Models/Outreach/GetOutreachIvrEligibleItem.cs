/*
 * Item keyed by ItemKey, carrying an HcpcCode and a quantity.
 */
using System.ComponentModel.DataAnnotations;

namespace SNAP.API.Contracts.Models.Outreach
{
    public record GetOutreachIvrEligibleItem
    {
        public Guid ItemKey { get; init; }

        public string HcpcCode { get; init; }

        /// <summary>
        /// Data-annotation validation rejects zero or negative values.
        /// </summary>
        [Range(1, int.MaxValue)]
        public int Quantity { get; set; }
    }
}
