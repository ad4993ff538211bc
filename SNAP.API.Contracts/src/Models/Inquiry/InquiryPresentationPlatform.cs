/*
 * Lists three platforms an inquiry can be presented on, numbered 0 to 2.
 */
namespace SNAP.API.Contracts.Models.Inquiry;

public enum InquiryPresentationPlatform
{
    MobileApp,
    PatientPortal,
    PublicWeb
}
