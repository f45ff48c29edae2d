using Microsoft.Xna.Framework;

namespace Madrigal.Lib
{
    public struct EquipInfo
    {
        /// <summary>
        /// Item identifier for the equipped piece.
        /// </summary>
        public int dwID;	// 아이템

        public int nOption;
        //////////////////////////////////////////////////////////////////////////
        // Piercing & SocketCard의 상위비트는 다른 플래그로 사용중이다!
        /////////////////////////////////////////////////////////////////////////
        public byte byFlag;	// inventory flag
    }

    // 기존 EquipInfo + 랜덤 옵션 아이템 필요한 InventoryClient용
    public struct EquipInfoAdd
    {
        /// <summary>
        /// The 64-bit field sits beside a 32-bit one of the same meaning; both must be kept in step
        /// when either is written.
        /// </summary>
        public long iRandomOptItemId;	//8  랜덤 옵션 아이템 아이디	
        public int nRandomOptItemId;	//4  랜덤 옵션 아이템 아이디	
        public byte bItemResist;		//1
        public int nResistAbilityOption;//	인첸트 방어구
    }
}
