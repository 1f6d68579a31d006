/*
 * Stand-in for the native "jni" library that src/JavaVM.cs binds by name. Each of its
 * five entry points hands on to the JDK's invocation interface (libjvm): the first call that needs
 * a VM takes the one JNI_GetCreatedJavaVMs reports or creates one with JNI_CreateJavaVM, and each
 * returns the status that the VM's own function table returns. The VM runs with -Xrs so that its
 * signal handlers keep clear of the .NET runtime's in the same process.
 */
#include <jni.h>

static JavaVM *vm;

/* JNI_OK once a VM is at hand, else the status the JDK gave. */
static jint use_vm(void)
{
	jsize count = 0;
	JNIEnv *env;
	JavaVMInitArgs args;
	JavaVMOption options[1];
	jint status;

	if (vm)
		return JNI_OK;
	status = JNI_GetCreatedJavaVMs(&vm, 1, &count);
	if (status != JNI_OK || count > 0)
		return status;
	options[0].optionString = "-Xrs";
	args.version = JNI_VERSION_1_6;
	args.nOptions = 1;
	args.options = options;
	args.ignoreUnrecognized = JNI_FALSE;
	status = JNI_CreateJavaVM(&vm, (void **)&env, &args);
	if (status != JNI_OK)
		vm = NULL;
	return status;
}

int DestroyJavaVM(void)
{
	jint status = use_vm();
	if (status != JNI_OK)
		return status;
	status = (*vm)->DestroyJavaVM(vm);
	if (status == JNI_OK)
		vm = NULL;
	return status;
}

int AttachCurrentThread(void)
{
	JNIEnv *env;
	jint status = use_vm();
	return status != JNI_OK ? status : (*vm)->AttachCurrentThread(vm, (void **)&env, NULL);
}

int DetachCurrentThread(void)
{
	jint status = use_vm();
	return status != JNI_OK ? status : (*vm)->DetachCurrentThread(vm);
}

int GetEnv(int version)
{
	JNIEnv *env;
	jint status = use_vm();
	return status != JNI_OK ? status : (*vm)->GetEnv(vm, (void **)&env, version);
}

int AttachCurrentThreadAsDaemon(void)
{
	JNIEnv *env;
	jint status = use_vm();
	return status != JNI_OK ? status : (*vm)->AttachCurrentThreadAsDaemon(vm, (void **)&env, NULL);
}
