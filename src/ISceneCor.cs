/*
 * Contract for scene work exposed as an IEnumerator, the form Unity coroutines use.
 */
using System.Collections;

public interface ISceneCor
{
    IEnumerator Worker();
}
