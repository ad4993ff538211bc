/*
 * Validates an insurance upload, which needs exactly two files, each non-empty, at most 10 MB, and
 * with a content type naming an image, TIFF or PDF.
 */
using FluentValidation;

namespace SNAP.API.Contracts.Endpoints.Insurances.UploadInsurances;

public class UploadInsuranceRequestValidator : AbstractValidator<UploadInsuranceRequest>
{
    public UploadInsuranceRequestValidator()
    {
        this.RuleFor(m => m.Files).Must(field => field.Count == 2).WithMessage("Two files are required.");
        
        this.RuleForEach(m => m.Files).ChildRules(c =>
        {
            // The size cap 10485760 is 10 × 1024 × 1024 bytes; the type check is a
            // case-insensitive substring match, so "image/png" and "application/pdf" both pass.
            c.RuleFor(x => x).Must(field => field is not null and { Data.Length: > 0 }).WithMessage("File is required.")
                .Must(field => field.Data.Length <= 10485760).WithMessage("File size is too large to upload. The maximum file size is 10 MB.")
                .Must(field => field.ContentType != null && new[] { "image", "tif", "pdf" }.Any(type => field.ContentType.Contains(type, StringComparison.OrdinalIgnoreCase))).WithMessage("This file type is not supported.  Please upload an image, pdf, or tiff file.");
        });
    }
}
