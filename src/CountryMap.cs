using DG.Tweening; //DOTween Plugin
using UnityEngine;
using UnityEngine.UI;

public class CountryMap : MonoBehaviour
{
    public Image image;
    bool setted;

    // Use this for initialization
    void Start()
    {
        //start with transparent
        Color color = Color.white;
        color.a = 0f;
        image.color = color;

        SetMap();
    }

    // Update is called once per frame
    void Update()
    {
        SetMap();
    }

    void SetMap()
    {
        // Polls until the manager is ready, then assigns the sprite once and fades from
        // transparent white to opaque over two seconds.
        if (WorldTourManager.instance.ready.Equals(true) && setted.Equals(false))
        {
            setted = true;
            Sprite sprite = WorldTourManager.instance.GetMap();

            image.sprite = sprite;

            image.DOColor(Color.white, 2f);
        }
    }
}
