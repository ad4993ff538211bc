/*
 * Response for a single patient lookup, taking every member from PatientResponse.
 */
namespace SNAP.API.Contracts.Endpoints.Patients.GetPatient;

public record GetPatientResponse : PatientResponse;
