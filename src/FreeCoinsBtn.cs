/*
 * Toggles two buttons as a pair. Each time this object is enabled, both are hidden. Each click on
 * this object's Button flips the visibility of both at once, so they show and hide together.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsBtn : MonoBehaviour
{
    public Button videoAdBtn;
    public Button offerWallBtn;

    // Use this for initialization
	void Start ()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(click);
	}

    void OnEnable()
    {
        videoAdBtn.gameObject.SetActive(false);
        offerWallBtn.gameObject.SetActive(false);
    }

    void click()
    {
        videoAdBtn.gameObject.SetActive(!videoAdBtn.gameObject.activeSelf);
        offerWallBtn.gameObject.SetActive(!offerWallBtn.gameObject.activeSelf);
    }


}
