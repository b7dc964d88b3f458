/*
 * Writes the local positions of a list of transforms to a text file under persistent data, as one
 * object with a positions array of [x,y,z] triples. SaveJson is static; the instance field only
 * points at the last awakened component.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class JSONPositionCreator : MonoBehaviour
{
    public List<Transform> _pos;
    public static JSONPositionCreator instance;

    void Awake()
    {
        instance = this;
    }

    public static void SaveJson(string fileNAME, List<Transform> pos )
    {


        string path = Application.persistentDataPath + "/" + fileNAME + ".txt";
        Debug.Log("DATA PATH = " + path);

        StreamWriter sr = File.CreateText(path);

        var myData = "{";

        myData += "\"";
        myData += "positions";
        myData += "\"";
        myData += ":";

        myData += "[";

        for (int i = 0; i < pos.Count; i++)
        {
            myData += "[";
            // Invariant culture keeps a dot as the decimal point, so a comma locale cannot clash
            // with the separators.
            myData += pos[i].localPosition.x.ToString(CultureInfo.InvariantCulture);
            myData += ",";
            myData += pos[i].localPosition.y.ToString(CultureInfo.InvariantCulture);
            myData += ",";
            myData += pos[i].localPosition.z.ToString(CultureInfo.InvariantCulture);
            myData += "]";

            // Commas go only between entries, so two transforms give [[x,y,z],[x,y,z]].
            if(i < pos.Count - 1 )
            {
                myData += ",";
            }
        }
        myData += "]";


        myData += "}";


        sr.Write(myData);

        sr.Close();
    }
}
