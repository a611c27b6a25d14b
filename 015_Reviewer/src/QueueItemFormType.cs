/*
 * Three kinds of queue item form: export, import and generic.
 */
namespace Reviewer
{
    public enum QueueItemFormType
    {
        Export,
        Import,
        Generic
    }
}
