/// <summary>
/// Player classes numbered from 0, matching the first four numbers UserInfo.ClassName names.
/// </summary>
public enum PlayerClass
{
    Medic,
    Recon,
    Engineer,
    Heavy
}
