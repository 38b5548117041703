public class LangInput
{
}
