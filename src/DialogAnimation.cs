/*
 * Every time the dialog is enabled, its RectTransform is moved back to the local origin;
 * hideObject deactivates the object.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class DialogAnimation : MonoBehaviour
{

    private void OnEnable()
    {
        playAnimation();
    }

    private void playAnimation()
    {
        int randomNum = UnityEngine.Random.Range(1, 10000) % 4;
        
            // This reset runs on every enable, so the dialog always reappears at the same place.
            transform.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }

    public void exitAnimation()
    {
        int randomNum = UnityEngine.Random.Range(1, 10000) % 4;
    }

    public void hideObject()
    {
        gameObject.SetActive(false);
    }
}
