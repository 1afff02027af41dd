/*
 * Spawns a copy of the "Deer" prefab from Resources at one of the spawn points assigned in the
 * inspector, with the point chosen by a 1-based index.
 */
using UnityEngine;

public class AnimalGeneration : MonoBehaviour
{
    public GameObject[] animalsposition;
    private GameObject DeerObj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void generateAnimal(int index)
    {

        // The index is 1-based: 1 uses animalsposition[0] and 2 uses animalsposition[1]. Any other
        // value matches no case and spawns nothing.
        switch (index - 1)
        {
            case 0:

                DeerObj = (GameObject)Instantiate(Resources.Load("Deer"));

                DeerObj.transform.position = animalsposition[index - 1].transform.position;
                break;
            case 1:
                DeerObj = (GameObject)Instantiate(Resources.Load("Deer"));

                DeerObj.transform.position = animalsposition[index - 1].transform.position;
                break;

        }
        
    }
}
