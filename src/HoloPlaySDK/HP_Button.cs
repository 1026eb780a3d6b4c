/*
 * Enumerates device buttons; FOUR is declared before THREE, so FOUR's underlying value is 2.
 */
using UnityEngine;
using HoloPlaySDK;

namespace HoloPlaySDK {
     public enum HP_Button {
          ONE,
          TWO,
          FOUR,
          THREE,
          HOME
     }
}
