/*
 * Subscribes to the store's initialized event before it initializes the store with the example
 * assets, so the handler is already attached when that event is raised.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using Soomla.Store.Example;

public class InitSoomlaStore : MonoBehaviour
{

    void Start()
    {

        /** Listen to Soomla Store events **/
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInit;


        /** initialize soomla store **/
        SoomlaStore.Initialize(new ExampleAssets());

    }

    public void onSoomlaStoreInit()
    {
        Debug.Log("LALAL SOOOOMLALA");
    }


    void Update()
    {

    }
}
