namespace Com.Google.Android.Gms.Common.Api {

/// <summary>
/// <para>Provides access to the result of any Api method. This contains specific metadata about the requested operation, and the result of the operation if there is one. Specific Api results are exposed by subinterfaces. </para>
/// </summary>
/// <java-name>
/// com/google/android/gms/common/api/Result
/// </java-name>
public partial interface Result {
/// <summary>
/// <para>The metadata about this Result. </para>
/// </summary>
/// <returns>
/// <para>The status of the Result. </para>
/// </returns>
/// <java-name>
/// getStatus
/// </java-name>
Com.Google.Android.Gms.Common.Api.Status getStatus() /* MethodBuilder.GetEndIndex */;
}
}
