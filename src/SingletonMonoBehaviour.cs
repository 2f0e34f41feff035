/*
 * Gives each subclass one static instance, found in the scene on first access. Awake destroys any
 * component of the type that is not that instance, removing only the component and not its
 * GameObject.
 */
using UnityEngine;


public class SingletonMonoBehaviour<T> : MonoBehaviour 
	where T : MonoBehaviour  
{

	private static T instance;
	public static T Instance
	{
		get 
		{
			if( instance == null )
			{
				instance = (T)FindObjectOfType(typeof(T));

				if( instance == null )
				{
					Debug.LogError( typeof(T) + "is nothing" );
				}
			}

			return instance;
		}
	}


	protected  virtual void Awake()
	{
		CheckInstance ();
	}


	protected bool CheckInstance(){

		if( this == Instance )
		{
			return true;
		}

		Destroy( this );
		return false;
	}


}
