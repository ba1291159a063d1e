using System.Collections;
using UnityEngine;

//global static class variables can be accessed from any script file
public static class Globals
{
    public static bool firstLaunch = true;
    
    //make this function static and global to use as coroutine
    public static IEnumerator BlockWait(float time)
    {
        yield return new WaitForSeconds(time);
    }
}
