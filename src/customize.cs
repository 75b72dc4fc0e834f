/*
 * Applies the stored map theme and pen color at scene start. Every theme's decoration is hidden
 * first. Then the chosen theme's materials go onto the tuong objects, background and tran, and its
 * decoration is shown. The pen material takes its color from penColors.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class MapTheme
{
    public Material tuong;
    public Material backgroundMaterial;
    public Material tran;
    public GameObject decorate;
}
public class PenColor
{
    public Color Color;
}
public class customize : MonoBehaviour
{

    public MapTheme[] map;
    public Material penMaterial;
    public GameObject[] tuong;
    public GameObject background;
    public GameObject tran;
    public Color[] penColors = new Color[]{Color.black,Color.red,Color.green,Color.blue,Color.yellow,Color.white};

    void Start()
    {
        loai();
        // Indexes default to 0 and come from layout as 0–4 for maps and 0–5 for pens, which
        // matches the six default penColors.
        changenen(PlayerPrefs.GetInt("map", 0));
        changepen(PlayerPrefs.GetInt("pen", 0));
    }
    void changepen(int i)
    {
        // Changing the referenced Material recolors every renderer that uses that material.
        penMaterial.color = penColors[i];
    }
    void loai()
    {
        for (int i = 0; i < map.Length; i++)
        {
            if (map[i].decorate != null)
                map[i].decorate.SetActive(false);
        }
    }
    void changenen(int i)
    {
        foreach (GameObject j in tuong)
        {
            j.GetComponent<MeshRenderer>().material = map[i].tuong;
        }
        background.GetComponent<MeshRenderer>().material = map[i].backgroundMaterial;
        tran.GetComponent<MeshRenderer>().material = map[i].tran;
        if (map[i].decorate != null)
            map[i].decorate.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
