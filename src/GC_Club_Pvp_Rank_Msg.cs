/*
 * Converts a club ranking reply to and from the message stream. Read takes an int, then the club
 * and castle ids, then a count-prefixed list of rank entries that each parse themselves with their
 * own Read, then an optional byte tail. Write emits the same order, so the two methods must change
 * together.
 */
using System.Collections.Generic;

    //帮战PVP排行榜Bean
    public class GC_Club_Pvp_Rank_Msg
    {
        public int feedback;
        public List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new List<ClubBattlePvpRankInfo>();
        public int clubId;
        public int castleId;
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            clubId = reader.readInt();
            castleId = reader.readInt();
		{
			// Entries are appended without clearing the list, so reading twice into one instance
			// keeps the first batch. A count of 0 or less adds nothing.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				ClubBattlePvpRankInfo child = new ClubBattlePvpRankInfo();
				child.Read(reader);
				clubBattleRPvpRankInfoList.Add(child);
			}
		}
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(clubId);
            writer.writeInt(castleId);
		{
			int size = (int)clubBattleRPvpRankInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				clubBattleRPvpRankInfoList[i].Write(writer);
			}
		}
            if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
            {
    		    writer.writeShort(0);
    	    }
    	    else
    	    {
    	        writer.writeShort(optionalSize);
                writer.writeBytes(optionalData);
            }
        }
    }
