namespace SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.GetRapidOrder
{
    /// <summary>
    /// Response for Ai Agent RapidOrder/OrderContents
    /// </summary>
    public record AiAgentGetRapidOrderResponse : RapidOrderResponse;
}
