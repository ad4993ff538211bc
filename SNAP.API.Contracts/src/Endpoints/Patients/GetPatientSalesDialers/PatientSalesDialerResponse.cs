/*
 * One patient's standing with one sales dialer, giving the dialer's name, sort order, days until
 * reorder and eligibility; the name starts empty, so it is not null when unset.
 */
using System.ComponentModel.DataAnnotations;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientSalesDialers;

public record PatientSalesDialerResponse
{
    public Guid PatientKey { get; init; }
    public Guid SalesDialerKey { get; init; }
    public string SalesDialerName { get; init; } = string.Empty;
    public int SalesDialerSortOrder { get; init; }

    [Range(0, int.MaxValue)]
    public int DaysUntilPatientCanReorder { get; init; }

    public bool IsEligibleForReorder { get; init; }
}
