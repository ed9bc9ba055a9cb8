/*
 * Empty component; attaching it adds no fields, state or behaviour.
 */
using UnityEngine;

public class PushNotificationsWP8 : MonoBehaviour
{
}
