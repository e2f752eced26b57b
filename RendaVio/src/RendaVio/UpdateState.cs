/*
 * Names the stages an update can be in; Stopped is first, so it is the default value zero.
 */
namespace RendaVio
{
    public enum UpdateState
    {
        Stopped, 
        DownloadManifest,
        DecryptManifest, 
        CompareBinaryVersion, 
        CompareFileVersion, 
        CreateRestorePoint, 
        DownloadProgramFiles, 
        UpdateApplication, 
        RemoveRestorePoint, 
        Rollback, 
        FailedState, 
        ExitUpdate 
    }
}
