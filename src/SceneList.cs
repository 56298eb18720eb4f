/// <summary>
/// Level names in load order: the member index is the level number and the floor.
/// </summary>
public enum SceneList
{
    Floor1,
    Floor2,
    Floor3,
    Floor4
}
