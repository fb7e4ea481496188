/*
 * Applies one randomly chosen index to all three renderers, so skys, lands and reflectLands act as
 * parallel arrays.
 */
using System;
using UnityEngine;

public class RandomBackground : MonoBehaviour
{
    public Sprite[] skys, lands, reflectLands;
    public SpriteRenderer sky, land, reflectLand;

    void Awake()
    {
        ChangeEnvironmentRandom();
    }

    public void ChangeEnvironmentRandom()
    {

        // The upper bound is exclusive, so skys and lands need at least reflectLands.Length
        // entries.
        int randomIndex = UnityEngine.Random.Range(0, reflectLands.Length);
        ChangeEnvironment(randomIndex);

    }

    private void ChangeEnvironment(int index)
    {
        sky.sprite = skys[index];
        land.sprite = lands[index];
        reflectLand.sprite = reflectLands[index];

    }
}
