using com.shephertz.app42.paas.sdk.csharp.customcode;

public static class App42Cloud
{
	public static CustomCodeService codeService { get; set; }
}
