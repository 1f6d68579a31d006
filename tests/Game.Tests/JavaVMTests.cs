/*
 * Checks that attach, detach and GetEnv return the JNI status codes: 0 for success, -2 once the
 * thread is detached, and -3 for an unsupported version.
 */
using Xunit;

/// <summary>JavaVM's bindings, handed on to the JDK's VM by stubs/jni.</summary>
public class JavaVMTests
{
	const int JNI_VERSION_1_6 = 0x00010006;

	[Fact]
	public void StatusesComeFromTheJavaVM()
	{
		Assert.Equal(0, JavaVM.AttachCurrentThread());
		Assert.Equal(0, JavaVM.GetEnv(JNI_VERSION_1_6));
		Assert.Equal(-3, JavaVM.GetEnv(0x7fff0000));
		Assert.Equal(0, JavaVM.DetachCurrentThread());
		Assert.Equal(-2, JavaVM.GetEnv(JNI_VERSION_1_6));
		Assert.Equal(0, JavaVM.AttachCurrentThreadAsDaemon());
		Assert.Equal(0, JavaVM.DetachCurrentThread());
	}
}
