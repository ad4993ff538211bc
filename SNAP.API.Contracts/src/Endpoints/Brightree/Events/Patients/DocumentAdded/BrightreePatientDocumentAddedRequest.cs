using MediatR;

namespace SNAP.API.Contracts.Endpoints.Brightree.Events.Patients.DocumentAdded
{
    /// <summary>
    /// Request data of a Brightree event raised when a document is added to a patient.
    /// </summary>
    public record BrightreePatientDocumentAddedRequest : IRequest
    {
        /// <summary>
        /// Event activity id of the Brightree event.
        /// </summary>
        public string EventActivityId { get; init; }

        /// <summary>
        /// Event date time in UTC.
        /// </summary>
        public DateTime EventDateTimeUtc { get; init; }

        /// <summary>
        /// Event type of the Brightree event.
        /// </summary>
        public string EventType { get; init; }

        /// <summary>
        /// Customer of the Brightree event.
        /// </summary>
        public BrightreeCustomer Customer { get; init; } = new BrightreeCustomer();

        /// <summary>
        /// Brightree patient of the Brightree event.
        /// </summary>
        public BrightreePatient Patient { get; init; } = new BrightreePatient();

        /// <summary>
        /// Event data of the Brightree event.
        /// </summary>
        public BrightreeEventData EventData { get; init; } = new BrightreeEventData();

        /// <summary>
        /// Brightree customer site the event belongs to.
        /// </summary>
        public record BrightreeCustomer
        {
            /// <summary>
            /// Nickname of the site.
            /// </summary>
            public string SiteNickName { get; init; }

            /// <summary>
            /// Key of the site.
            /// </summary>
            public int? SiteKey { get; init; }

            /// <summary>
            /// External system id of the partner.
            /// </summary>
            public string PartnerExternalSystemId { get; init; }
        }

        /// <summary>
        /// Brightree patient the document was added to.
        /// </summary>
        public record BrightreePatient
        {
            /// <summary>
            /// Brightree id of the patient.
            /// </summary>
            public long BrightreeId { get; init; }

            /// <summary>
            /// Patient id.
            /// </summary>
            public string PatientId { get; init; }

            /// <summary>
            /// External id of the patient.
            /// </summary>
            public string ExternalId { get; init; }

            /// <summary>
            /// Partner external id of the patient.
            /// </summary>
            public string PartnerExternalPatientId { get; init; }
        }

        /// <summary>
        /// Data of the added document.
        /// </summary>
        public record BrightreeEventData
        {
            /// <summary>
            /// Key of the added document.
            /// </summary>
            public long DocumentKey { get; init; }

            /// <summary>
            /// Type of the added document.
            /// </summary>
            public string DocumentType { get; init; }
        }

    }
}
