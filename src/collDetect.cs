using UnityEngine;

public class collDetect : MonoBehaviour
{

    public static int count=0;
    // Start is called before the first frame update
    void Start()
    {
        // Count is static and shared by every collDetect, so each instance's Start zeroes the
        // shared total.
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "hit_body" || coll.gameObject.tag == "hit_head")
        {
            count+=1;
            print(count);
            coll.gameObject.SetActive(false);
        }
    }
}
