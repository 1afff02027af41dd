/*
 * One second after start, sets this object's RectTransform width to Child's width plus 200 and
 * keeps its current height, so a 300-wide Child gives 500.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContainerWiddth : MonoBehaviour {

    public RectTransform Child;

    private RectTransform rect;
    

    void Start () {
        rect = GetComponent<RectTransform>();
        StartCoroutine(Wait());
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);

        rect.sizeDelta = new Vector2(Child.rect.width + 200, rect.rect.height);

    }

    void Update () {
        
    }
}
