
/// <summary>
/// Even while empty, the file only compiles if both imported namespaces exist.
/// </summary>
public class GetInfoPlustParamsBinding
{
}
