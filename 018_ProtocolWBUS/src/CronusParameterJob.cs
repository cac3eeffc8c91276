/*
 * Both methods have empty bodies, so reading or writing the given parameter tuples has no effect.
 */
using System;
using System.Collections.Generic;
using Business.Entities;

namespace Protocol.WBUS
{
	public class CronusParameterJob
	{
        public void ReadParameters(ICollection<Tuple<ParameterItem>> parameters)
        {            
        }

    	public void WriteParameters(ICollection<Tuple<ParameterItem, object>> parameters)
        {
		}
    }
}
