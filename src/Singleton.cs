/*
 * Creates one TYPE instance lazily on the first GetInstance call, separately for each type
 * argument, and returns that same object afterwards.
 */
using UnityEngine;

public class Singleton<TYPE> where TYPE : new() 
{

    private static TYPE instance;
	
	protected Singleton()
    {

    }

    private Singleton(ref Singleton<TYPE> singleInstance)
    { 
    }
    
    private Singleton(Singleton<TYPE> singleInstance)
    {
    }

	public static TYPE GetInstance()
	{
        if (instance == null)
        {
            instance = new TYPE();
        }

        return instance;
	}
}
