public class LangOutput
{
}
