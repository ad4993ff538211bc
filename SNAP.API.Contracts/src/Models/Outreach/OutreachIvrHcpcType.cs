/*
 * Lists twenty-nine equipment and purchase categories used in outreach, each valued by its
 * zero-based position.
 */
namespace SNAP.API.Contracts.Models.Outreach;

public enum OutreachIvrHcpcType
{
    /// <summary>
    /// Members run alphabetically, so a new category inserted in place renumbers every member after
    /// it.
    /// </summary>
    CashPurchase,
    CatheterDrainBag,
    CatheterInsertionTray,
    CatheterLubricant,
    CatheterTape,
    CatheterTubing,
    CpapChinstrap,
    CpapCushionOrPillow,
    CpapDisposableFilter,
    CpapExhalationPort,
    CpapHeadgear,
    CpapHumidifier,
    CpapHumidifierChamber,
    CpapLoanerMachine,
    CpapMachine,
    CpapMask,
    CpapModem,
    CpapReusableFilter,
    CpapTubing,
    MiscDme,
    NebulizerFilter,
    NebulizerMachine,
    NebulizerMask,
    NebulizerSmallVolume,
    Oxygen,
    OxygenCompressor,
    OxygenConcentrator,
    OxygenGas,
    RespiratorySuctionPump
}
