namespace Com.Google.Android.Gms.Common.Api {

/// <java-name>
/// com/google/android/gms/common/api/ResultCallback
/// </java-name>
public partial interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result {
/// <summary>
/// <para>Called when the result is ready. </para>
/// </summary>
/// <java-name>
/// onResult
/// </java-name>
void onResult(R arg0) /* MethodBuilder.GetEndIndex */;
}
}
