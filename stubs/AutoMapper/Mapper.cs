// Stand-in for AutoMapper 4's static Mapper, which no served AutoMapper has: it keeps the maps that
// CreateMap names and hands Map on to the AutoMapper package.
using System;
using System.Collections.Generic;

namespace AutoMapper
{
	public static class Mapper
	{
		private static readonly HashSet<(Type Source, Type Destination)> maps = new HashSet<(Type, Type)>();
		private static IMapper mapper;

		/// <summary>
		/// Returns nothing here; AutoMapper's CreateMap returns an IMappingExpression.
		/// </summary>
		public static void CreateMap<TSource, TDestination>()
		{
			lock (maps)
			{
				if (maps.Add((typeof(TSource), typeof(TDestination))))
				{
					mapper = new MapperConfiguration(configuration =>
					{
						foreach (var map in maps)
						{
							configuration.CreateMap(map.Source, map.Destination);
						}
					}).CreateMapper();
				}
			}
		}

		public static TDestination Map<TDestination>(object source)
		{
			return mapper.Map<TDestination>(source);
		}
	}
}
