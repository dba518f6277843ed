/*
 * DataMap pairs a map type with an id and builds its file path; a map with id 7 gives
 * persistentDataPath + "/map_7.txt".
 */
using System.Collections.Generic;
using UnityEngine;

public class DataMap
{
    public DataMap()
    {
    }

    public int maptype { get; set; }
    public int mapid { get; set; }

    public string getPathMap()
    {
        return Application.persistentDataPath + "/map_" + mapid + ".txt";
    }
}

public class ListDataMap
{
    public ListDataMap()
    {
        listMap = new List<DataMap>();
    }
    public List<DataMap> listMap { get; set; }
}
