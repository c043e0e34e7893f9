/*
 * Declares an empty singleton class in the FenleZa namespace, with no members.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace FenleZa
{
    public class ExperimentManager : Singleton<ExperimentManager>
    {
    }
}
