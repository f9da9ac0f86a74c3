<?xml version="1.0" encoding="utf-8"?>
<!-- The home page and the pages under it, from the menu-item tree of the block. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="menu-bar">
		<ul class="menu-bar">
			<xsl:for-each select="menu-item | menu-item/items/menu-item">
				<li>
					<xsl:if test="@active-page = 'yes'">
						<xsl:attribute name="class">active</xsl:attribute>
					</xsl:if>
					<a href="{relative-uri}"><xsl:value-of select="title"/></a>
				</li>
			</xsl:for-each>
		</ul>
	</xsl:template>
</xsl:stylesheet>
