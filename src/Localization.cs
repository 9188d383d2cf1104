/*
 * Serializable text in three languages, one string field for each.
 */
using System;
using UnityEngine;

[Serializable]
public class Localization
{
    public string English;
    public string Korea;
    public string Japan;
}
