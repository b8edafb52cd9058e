/*
 * The base values of items that ItemManager holds; no script reads any yet.
 */
public class ItemBaseValue
{
}
