<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<!-- A banner: its title and the names of its products. -->
	<xsl:template match="banner-special-offers">
		<div class="banner {local-name()}">
			<h2><xsl:value-of select="title"/></h2>
			<ul>
				<xsl:for-each select="items/item">
					<li><xsl:value-of select="title"/></li>
				</xsl:for-each>
			</ul>
		</div>
	</xsl:template>
</xsl:stylesheet>
