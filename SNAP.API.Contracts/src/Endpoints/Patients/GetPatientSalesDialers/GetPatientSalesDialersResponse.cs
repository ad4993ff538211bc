/*
 * Response wrapping a list of PatientSalesDialerResponse items through ListResponse, adding no
 * members.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientSalesDialers;

public record GetPatientSalesDialersResponse : ListResponse<PatientSalesDialerResponse>;
