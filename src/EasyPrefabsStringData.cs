/// <summary>
/// One value a prefab instance keeps apart from its prefab: the field's name and its value as text.
/// </summary>
[System.Serializable]
public class EasyPrefabsStringData
{
    public string name;
    public string value;

    public EasyPrefabsStringData(string name, string value)
    {
        this.name = name;
        this.value = value;
    }
}
