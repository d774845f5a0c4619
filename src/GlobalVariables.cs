/// <summary>
/// Three static strings, shared across scene loads because statics outlive scenes.
/// </summary>
public static class GlobalVariables
{
    public static string loadedRoom;
    public static string sceneToLoad;
    public static string lastLoadedScene;
}
