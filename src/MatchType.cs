/// <summary>
/// The kinds of match, numbered from 0 in the order declared.
/// </summary>
public enum MatchType
{
    Offline,
    FFA,
    TDM,
    ZM,
    TeamDeathMatch
}
