/*
 * Keeps the base PlayerPrefs account behaviour unchanged and adds no overrides of its own.
 */
using UnityEngine;
using P31.JsonAPI;
using P31.JsonAPI.Response;
using P31.JsonAPI.Request;
using Ralnerel;

public class RalnerelIosAccountManager : RalnerelAccountManager
{
    public RalnerelIosAccountManager()
    {

	}
}
