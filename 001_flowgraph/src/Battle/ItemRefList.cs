public class ItemRefList
{
}
