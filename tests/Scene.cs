using BundleFramework.IAP;
using GameDataEditor;
using UnityEngine;
using Xunit;

// The engine stand-in and UnityIAPImpl's store controller are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the shipped game data and sets the one store up, as the example does, once.</summary>
static class Scene
{
    static GameObject store;

    public static IIAPHandler Start()
    {
        if (store == null) {
            GDEDataManager.Init(Program.GameData);
            store = Program.BuildStore();
            FrameLoop.Step(Program.FrameTime);
        }
        return store.GetComponent<IAPHandlerMB>().Handler;
    }
}
