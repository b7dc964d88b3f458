using UnityEngine;
using UnityEngine.UI;

public class RussianTextAdapter : MonoBehaviour {
    void Awake()
    {
        // Components without a Text are left alone, since only a Text font is swapped.
        if (GetComponent<Text>())
        {
            ChangeFontIfRussian();
        }
    }

    /// <summary>
    /// Changes font of Text object, if current system language is Russian.
    /// </summary>
    void ChangeFontIfRussian()
    {
        // Needs AspectHandler.instance to exist before this Awake runs.
        if (AspectHandler.instance.isRussian)
        {
            GetComponent<Text>().font = AspectHandler.instance.russianFont;
        }
    }
}
