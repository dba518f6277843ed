/// <summary>
/// Plain record of a map id, a resource flag and a path.
/// </summary>
public class MapModel 
{
    public int idmap;
    public bool isResource;
    public string path;
}
