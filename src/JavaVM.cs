/*
 * Declares native entry points in a library named "jni" for destroying the VM, attaching or
 * detaching the calling thread (optionally as a daemon), and querying the environment by version;
 * each returns an int status.
 */
using System.Runtime.InteropServices;

public class JavaVM {
    [DllImport("jni", EntryPoint = "DestroyJavaVM")]
    public static extern int DestroyJavaVM();

    [DllImport("jni", EntryPoint = "AttachCurrentThread")]
    public static extern int AttachCurrentThread();

    [DllImport("jni", EntryPoint = "DetachCurrentThread")]
    public static extern int DetachCurrentThread();

    [DllImport("jni", EntryPoint = "GetEnv")]
    public static extern int GetEnv(int version);

    [DllImport("jni", EntryPoint = "AttachCurrentThreadAsDaemon")]
    public static extern int AttachCurrentThreadAsDaemon();
}
