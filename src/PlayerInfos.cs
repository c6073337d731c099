using UnityEngine;

/// <summary>
/// The signed-in player, filled by NativeAPI after sign-in and kept by GameAPI.
/// </summary>
public class PlayerInfos
{
    public PlayerInfos() { }

    public string id;
    public string name;
    public Texture2D bigPhoto;
    public Texture2D smallPhoto;

    public string getId() { return id; }
    public void setId(string id) { this.id = id; }
    public string getName() { return name; }
    public void setName(string name) { this.name = name; }
    public Texture2D getBigPhoto() { return bigPhoto; }
    public void setBigPhoto(Texture2D bigPhoto) { this.bigPhoto = bigPhoto; }
    public Texture2D getSmallPhoto() { return smallPhoto; }
    public void setSmallPhoto(Texture2D smallPhoto) { this.smallPhoto = smallPhoto; }
}
